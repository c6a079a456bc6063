/*
 * Calculates the price and tax values of product rows and rolls them up into the header.
 * `SProductsCalculations` runs a fixed chain on one row: optional product properties, optional
 * price-list rates, gross, discount, GMD, optional tax rates, then assessable value, taxes, net
 * and the inclusive fields. Each step reads cells that the step before it wrote, so the order
 * matters. `SPProductsCalculationsForAllRows` applies the chain to every BB grid row, and
 * `AssignSPCharges` sums the row results into header totals. The `_fth` field supplies rate
 * lookups and `_dexph` supplies grid rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using System.Collections.ObjectModel;

namespace PelbeRio.ShowRoom.SRHelper
{
    /// <summary>
    /// `_fth` serves product property, rate and tax lookups, and `_dexph` reads grid rows.
    /// </summary>
    public struct AutoSR_ProductCalculationHelper
    {
        private LandevelTransHelper _fth;
        private FIDevExpHelper _dexph;

        /// <summary>
        /// Stores Qty × Rate in the named gross cell; for example, qty 2 at rate 150 gives 300.
        /// </summary>
        public void GetSPGrossValue(FTransDynamicData rowData, string qtyName, string rateName, string grossName)
        {
            decimal calculate = rowData.GetDecimalTValue(qtyName) * rowData.GetDecimalTValue(rateName);
            rowData.AssignKeyValue(grossName, calculate);
        }

        /// <summary>
        /// Gives the discount as a percentage of the value, for example 25 of 200 gives 12.5.
        /// Returns 0 when either amount is not positive or the discount is larger than the value.
        /// </summary>
        public decimal DiscRateCalculation(decimal disc, decimal value)
        {
            if (value > (decimal)0 && disc > (decimal)0 && value >= disc)
            {
                return (disc / value) * (decimal)100;
            }
            return (decimal)0;
        }

        /// <summary>
        /// Does nothing unless the row has the discount-rate cell. A zero rate clears the discount.
        /// A non-zero rate gives Gross × rate / 100 when the session user id is 1 and the rate is
        /// at most 100; for example, 300 at 10 gives 30. A rate above 100 leaves the discount as it
        /// was. For any other user, both the rate and the discount are reset to 0.
        /// </summary>
        public void GetSPDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName, string discName, string grossName)
        {
            if (rowData._MyDict.ContainsKey(discRateName))
            {
                decimal discRate = rowData.GetDecimalTValue(discRateName);
                if (discRate != (decimal)0)
                {
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (discRate <= (decimal)100)
                        {
                            rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName) * discRate) / (decimal)100);
                        }
                    }
                    else
                    {
                        rowData.AssignKeyValue(discRateName, (decimal)0);
                        rowData.AssignKeyValue(discName, (decimal)0);
                    }
                    
                }
                else
                {
                    rowData.AssignKeyValue(discName, (decimal)0);
                } 
            }
        }

        /// <summary>
        /// Works out each tax as PAV × rate / 100, rounded to 6 decimals. For example, PAV 100 at
        /// 9% gives 9.
        /// </summary>
        private void CalculateSPTaxes(FTransDynamicData rowData)
        {
            decimal avv = rowData.GetDecimalTValue(AutoSR_TransCols.PAV.ToString());
            rowData.AssignKeyValue(AutoSR_TransCols.PSGST.ToString(), Math.Round((avv) * rowData.GetDecimalTValue(AutoSR_TransCols.PSGSTRate.ToString()) / (decimal)100, 6));
            rowData.AssignKeyValue(AutoSR_TransCols.PCGST.ToString(), Math.Round((avv) * rowData.GetDecimalTValue(AutoSR_TransCols.PCGSTRate.ToString()) / (decimal)100, 6));
            rowData.AssignKeyValue(AutoSR_TransCols.PIGST.ToString(), Math.Round((avv) * rowData.GetDecimalTValue(AutoSR_TransCols.PIGSTRate.ToString()) / (decimal)100, 6));
        }
        /// <summary>
        /// In inclusive mode, takes the tax back out of the amount. With the cess and AED terms at
        /// zero this is amt × 100 / (100 + CGST + SGST + IGST), so 118 at 9% + 9% gives 100.
        /// Otherwise the amount is copied unchanged. The result is added to the row as a Double
        /// member.
        /// </summary>
        internal void CalculateSPLocalAV(FTransDynamicData rowData, bool inclusive, string gmdName, string sgstRateName, string cgstRateName, string igstRateName, string localPAVName)
        {
            decimal tcess = 0;
            decimal scess = 0;
            decimal aedVal = 0;
            decimal amt = rowData.GetDecimalTValue(gmdName);
            decimal cgstRate = rowData.GetDecimalTValue(cgstRateName);
            decimal sgstRate = rowData.GetDecimalTValue(sgstRateName);
            decimal igstRate = rowData.GetDecimalTValue(igstRateName);
            decimal calcVal = 0;
            if (inclusive)
            {
                calcVal = (amt * 100) / (100 + cgstRate + ((cgstRate * (tcess + scess) / 100)) + sgstRate + igstRate + aedVal);
            }
            else
            {
                calcVal = amt;
            }
            rowData.AddMemberToDict(localPAVName, FDataTypes.Double.ToString(), calcVal);
        }

        /// <summary>
        /// In inclusive mode, moves any rounding difference into PAV so that PAV plus the taxes
        /// equals GMD. For example, GMD 100 at 9% + 9% gives PAV 84.745762 and taxes of 7.627119
        /// each, so Net is 100. In exclusive mode, Net is the rounded PAV plus the taxes.
        /// </summary>
        public void GetSPAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal gross = rowData.GetDecimalTValue(AutoSR_TransCols.GMD.ToString());
            decimal cgst = rowData.GetDecimalTValue(AutoSR_TransCols.PCGST.ToString());
            decimal sgst = rowData.GetDecimalTValue(AutoSR_TransCols.PSGST.ToString());
            decimal igst = rowData.GetDecimalTValue(AutoSR_TransCols.PIGST.ToString());
            decimal assVal = rowData.GetDecimalTValue(AutoSR_TransCols.PAV.ToString());

            if (inclusive)
            {
                decimal diff = gross - (assVal + cgst + sgst + igst);
                rowData.AssignKeyValue(AutoSR_TransCols.PAV.ToString(), Math.Round(assVal + diff, 6));
                rowData.AssignKeyValue(AutoSR_TransCols.Net.ToString(), Math.Round(rowData.GetDecimalTValue(AutoSR_TransCols.PAV.ToString()) + cgst + sgst + igst, 6));
            }
            else
            {
                rowData.AssignKeyValue(AutoSR_TransCols.PAV.ToString(), Math.Round(assVal, 6));
                rowData.AssignKeyValue(AutoSR_TransCols.Net.ToString(), Math.Round(assVal + cgst + sgst + igst, 6));
            }
        }

        /// <summary>
        /// Sets GMD to Gross minus Disc, for example 300 − 30 = 270. The result can go below zero
        /// when Disc is larger than Gross.
        /// </summary>
        public void GetSPGMDLessAddlDiscValue(FTransDynamicData rowData, string gmdName, string grossName, string discName)
        {
            decimal gross = rowData.GetDecimalTValue(grossName);
            decimal disc = rowData.GetDecimalTValue(discName);
            decimal diff = gross - (disc);
            decimal val = 0;
            
            val = diff;

            rowData.AssignKeyValue(gmdName, val);
        }

        /// <summary>
        /// Does nothing unless both a product and a price list are selected. Empty NLC, rate
        /// or MRP values leave the existing cells unchanged, but the discount cell is always
        /// overwritten, even with an empty string.
        /// </summary>
        private void AssignSPProductRates(FTransDynamicData rowData, FTransDynamicData headerData, string ProductName, string nlcName, string rateName, string mrpName, string discRateName)
        {
            long prodId = rowData.GetCMDTValue(ProductName).Id;
            long priceList = headerData.GetCMDTValue(FCols.PriceListId.ToString()).Id;
            if (prodId > 0 && priceList > 0)
            {
                // Looks up the product's rates on the header's price list; the values found are
                // stored as strings.
                var dic_Qry = _fth.GetProductRates(rowData, headerData, prodId, priceList);
                if (dic_Qry.Count > 0)
                {
                    string NLCRate = string.Empty;
                    if (dic_Qry.ContainsKey(FCols.NLC.ToString()))
                    {
                        NLCRate = dic_Qry[FCols.NLC.ToString()].ToString();
                    }
                    string SalesRate = string.Empty;
                    if (dic_Qry.ContainsKey(FCols.Rate.ToString()))
                    {
                        SalesRate = dic_Qry[FCols.Rate.ToString()].ToString();
                    }
                    string mrp = string.Empty;
                    if (dic_Qry.ContainsKey(FCols.MRP.ToString()))
                    {
                        mrp = dic_Qry[FCols.MRP.ToString()].ToString();
                    }
                    string discRate = string.Empty;
                    if (dic_Qry.ContainsKey(FCols.DiscPerc.ToString()))
                    {
                        discRate = dic_Qry[FCols.DiscPerc.ToString()].ToString();
                    }
                    if (!string.IsNullOrEmpty(NLCRate))
                    {
                        rowData.AssignKeyValue(nlcName, NLCRate);
                    }
                    if (!string.IsNullOrEmpty(SalesRate))
                    {
                        rowData.AssignKeyValue(rateName, SalesRate);
                    }
                    if (!string.IsNullOrEmpty(mrp))
                    {
                        rowData.AssignKeyValue(mrpName, mrp);
                    }
                    rowData.AssignKeyValue(discRateName, discRate);
                }
                else
                {
                    // An empty lookup zeroes all four cells, not just the discount.
                    rowData.AssignKeyValue(nlcName, (decimal)0);
                    rowData.AssignKeyValue(rateName, (decimal)0);
                    rowData.AssignKeyValue(mrpName, (decimal)0);
                    rowData.AssignKeyValue(discRateName, (decimal)0);
                }
            }

        }

        /// <summary>
        /// Looks up the product's tax rates by header account, header date (yyyyMMdd) and product,
        /// with no check that the product is selected. A missing key writes an empty string, and an
        /// empty result sets all three rates to 0.
        /// </summary>
        private void AssignSPTaxes(FTransDynamicData rowData, FTransDynamicData headerData, string ProductName, string sgstRateName, string cgstRateName, string igstRateName)
        {
            long prodId = rowData.GetCMDTValue(ProductName).Id;
            long acccount = headerData.GetCMDTValue(FCols.AccountId.ToString()).Id;
            string date = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            var taxDic = _fth.GetProductTaxRates(acccount, date, prodId, rowData);
            if (taxDic.Count > 0)
            {
                string sgstRate = string.Empty;
                if (taxDic.ContainsKey(AutoSR_TransCols.SGSTRate.ToString()))
                {
                    sgstRate = taxDic[AutoSR_TransCols.SGSTRate.ToString()].ToString();
                }
                string cgstRate = string.Empty;
                if (taxDic.ContainsKey(AutoSR_TransCols.CGSTRate.ToString()))
                {
                    cgstRate = taxDic[AutoSR_TransCols.CGSTRate.ToString()].ToString();
                }
                string igstRate = string.Empty;
                if (taxDic.ContainsKey(AutoSR_TransCols.IGSTRate.ToString()))
                {
                    igstRate = taxDic[AutoSR_TransCols.IGSTRate.ToString()].ToString();
                }
                rowData.AssignKeyValue(sgstRateName,sgstRate);
                rowData.AssignKeyValue(cgstRateName, cgstRate);
                rowData.AssignKeyValue(igstRateName, igstRate);
            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, (decimal)0);
                rowData.AssignKeyValue(cgstRateName, (decimal)0);
                rowData.AssignKeyValue(igstRateName, (decimal)0);
            }

        }

        /// <summary>
        /// PAV has to exist before the taxes can be worked out, and the taxes before PAV and Net
        /// are adjusted. SetInclFields runs last and reads the final cells.
        /// </summary>
        public void CalculateAfterGMDValues(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            CalculateSPLocalAV(rowData, inclusive, AutoSR_TransCols.GMD.ToString(), AutoSR_TransCols.PSGSTRate.ToString(), AutoSR_TransCols.PCGSTRate.ToString(),AutoSR_TransCols.PIGSTRate.ToString(), AutoSR_TransCols.PAV.ToString());
            CalculateSPTaxes(rowData);
            GetSPAssasbleValue(rowData, inclusive);
            SetInclFields(rowData, inclusive);
        }

        /// <summary>
        /// Inclusive mode with Qty above 0 takes the tax out of Gross (not GMD). Then InclRate =
        /// that value / Qty and InclDisc = value × (Disc + Others) / Gross. For example, Gross 236,
        /// Qty 2 and 9% + 9% give 200 and a rate of 100, and a Disc of 23.6 gives 20. Inclusive
        /// mode with Qty of 0 or less writes nothing. Exclusive mode copies Rate, and Disc +
        /// Others.
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            decimal aedVal = 0;
            decimal tcess = 0;
            decimal scess = 0;
            decimal qty = rowData.GetDecimalTValue(AutoSR_TransCols.Qty.ToString());
            decimal rate = rowData.GetDecimalTValue(AutoSR_TransCols.Rate.ToString());
            decimal disc = rowData.GetDecimalTValue(AutoSR_TransCols.Disc.ToString());
            decimal gross = rowData.GetDecimalTValue(AutoSR_TransCols.Gross.ToString());
            decimal others = rowData.GetDecimalTValue(FCols.Others.ToString());
            decimal cgstRate = rowData.GetDecimalTValue(AutoSR_TransCols.PCGSTRate.ToString());
            decimal sgstRate = rowData.GetDecimalTValue(AutoSR_TransCols.PSGSTRate.ToString());
            decimal igstRate = rowData.GetDecimalTValue(AutoSR_TransCols.PIGSTRate.ToString());
            decimal calcVal = 0;
            if (inclusive)
            {
                if (qty > 0)
                {
                    calcVal = (gross * 100) / (100 + cgstRate + ((cgstRate * (tcess + scess) / 100)) + sgstRate + igstRate + aedVal);
                    if (qty > 0)
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), (calcVal / qty));
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), rate);
                    }
                    // A zero Gross would divide by zero, so the unscaled Disc + Others is stored
                    // instead.
                    if (gross > 0)
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), (calcVal * disc) / gross);
                        var localVAT = (calcVal * others / gross);
                        rowData.AssignKeyValue("InclDisc", rowData.GetDecimalTValue("InclDisc") + localVAT);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), disc + others);
                    }
                }
            }
            else
            {
                calcVal = gross;
                rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), rate);
                rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), disc + others);
            }
        }

        /// <summary>
        /// Works on the BB grid, not Body; rows are updated in place.
        /// </summary>
        public void SPProductsCalculationsForAllRows(FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, FTransFeaturesData configData)
        {
            LandevelDesignerHelper fDesignerhelper = new LandevelDesignerHelper();
            BFD bfd = fDesignerhelper.GetBFD(FTabs.BB.ToString(), configData);
            ObservableCollection<FTransDynamicData> _ProductBody = _dexph.GetBodyDataSource(bfd);
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            // Passes the same header and flags to each row, so every row uses the same lookups and
            // the same inclusive mode.
            for (int i = 0; i < _ProductBody.Count(); i++)
            {
                SProductsCalculations(_ProductBody[i], headerData, productRates, taxRates, productProperties);
            }
        }

        /// <summary>
        /// The three flags only switch the lookups for properties, rates and taxes on or off. The
        /// gross, discount, GMD and post-GMD steps always run, using whatever is already in the row
        /// cells.
        /// </summary>
        public void SProductsCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            if (productProperties)
            {
                _fth.SetProductProperties(rowData, AutoSR_TransCols.ProductId.ToString());
            }
            #region GMD
            if (productRates)
            {
                AssignSPProductRates(rowData, headerData, AutoSR_TransCols.ProductId.ToString(), FCols.NLC.ToString(), AutoSR_TransCols.Rate.ToString(), FCols.MRP.ToString(), FCols.DiscRate.ToString());
            }
            // Gross has to be set before the discount, which reads it, and the discount before
            // GMD.
            GetSPGrossValue(rowData, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());
            GetSPDiscValue(rowData, headerData, FCols.DiscRate.ToString(), FCols.Disc.ToString(), FCols.Gross.ToString());
            GetSPGMDLessAddlDiscValue(rowData, FCols.GMD.ToString(), FCols.Gross.ToString(), FCols.Disc.ToString());
            if (taxRates)
            {
                AssignSPTaxes(rowData, headerData, AutoSR_TransCols.ProductId.ToString(), AutoSR_TransCols.PSGSTRate.ToString(), AutoSR_TransCols.PCGSTRate.ToString(), AutoSR_TransCols.PIGSTRate.ToString());
            }
            CalculateAfterGMDValues(rowData, headerData);
            #endregion
        }

        /// <summary>
        /// Writes the sums of Net, PAV, CGST, SGST and IGST over all rows of the given grid into
        /// the header's ProductCharges, HPAV and tax cells. An empty grid writes zeros.
        /// </summary>
        public void AssignSPCharges(BFD bfd2, FTransDynamicData headerData)
        {
            List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd2).ToList();
            if (bodyData != null)
            {
                decimal hpav = bodyData.Sum(x =>
                     x.GetDecimalTValue(AutoSR_TransCols.PAV.ToString()));
                decimal cgst = bodyData.Sum(x =>
                     x.GetDecimalTValue(AutoSR_TransCols.PCGST.ToString()));
                decimal sgst = bodyData.Sum(x =>
                     x.GetDecimalTValue(AutoSR_TransCols.PSGST.ToString()));
                decimal igst = bodyData.Sum(x =>
                     x.GetDecimalTValue(AutoSR_TransCols.PIGST.ToString()));

                decimal ctotal = bodyData.Sum(x =>
                     x.GetDecimalTValue(AutoSR_TransCols.Net.ToString()));
                
                headerData.AssignKeyValue(AutoSR_TransCols.ProductCharges.ToString(), ctotal);
                headerData.AssignKeyValue(AutoSR_TransCols.HPAV.ToString(), hpav);
                headerData.AssignKeyValue(AutoSR_TransCols.PCGST.ToString(), cgst);
                headerData.AssignKeyValue(AutoSR_TransCols.PSGST.ToString(), sgst);
                headerData.AssignKeyValue(AutoSR_TransCols.PIGST.ToString(), igst);
            }

        }
    }
}
