/*
 * Calculates the amounts for each labour line in a transaction grid and totals them into the
 * header. For each row it can refresh the product properties, the rate from the price list and the
 * SGST, CGST and IGST rates. It then derives the pre-tax local value, the three tax amounts, the
 * assessable value and the net amount, writing each one back into the row by key. The steps depend
 * on each other's keys: LLocalAV must be written before the taxes are computed, and the taxes must
 * exist before the assessable value is. Rows with the non-chargeable issue type have their tax,
 * assessable and net amounts set to zero. AssignLabourCharges adds up the rows' net amounts into
 * the header's LabourCharges field.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;


namespace PelbeRio.Transactions
{
    public struct LabourProductsCalHelper
    {
        /// <summary>
        /// Used to set product properties and to fetch product rates and tax rates.
        /// </summary>
        LandevelTransHelper _fth;
        /// <summary>
        /// Used to read the rows bound to the grid's body.
        /// </summary>
        FIDevExpHelper _dexph;

        /// <summary>
        /// Runs the per-row calculation on every body row, passing the three flags through. The
        /// per-row method reads the inclusive flag from headerData on its own.
        /// </summary>
        public void LabourProductsCalculationsForAllRows(BFD bfd,
            FTransDynamicData headerData,bool productRates, bool taxRates, bool productProperties, bool discStructure = false)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            ObservableCollection<FTransDynamicData> trTransData = _dexph.GetBodyDataSource(bfd);
                for (int i = 0; i < trTransData.Count(); i++)
                {
                    LabourProductsCalculations(trTransData[i], headerData, productRates, taxRates, productProperties);
                }
            
        }

        /// <summary>
        /// The order matters. Properties come first, then the rate written into LAmount, then the
        /// tax rates, and only then the amounts, which read LAmount and the rate columns just set.
        /// </summary>
        public void LabourProductsCalculations(FTransDynamicData rowData,
            FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            if (productProperties)
            {
                _fth.SetProductProperties(rowData,AutoTransCols.LProductId.ToString());
            }
            if (productRates)
            {
                // The price list rate is stored in LAmount, which the later steps use as the line
                // amount.
                AssignProductRates(rowData, headerData, AutoTransCols.LProductId.ToString(), AutoTransCols.LAmount.ToString());
            }
            if (taxRates)
            {
                AssignTaxes(rowData, headerData, AutoTransCols.LProductId.ToString(), AutoTransCols.LSGSTRate.ToString(),
                    AutoTransCols.LCGSTRate.ToString(), AutoTransCols.LIGSTRate.ToString());
            }
            // The amounts are recalculated on every call, whichever flags are set.
            GetAfterAVCalculation(rowData, inclusive);
        }

        public void GetAfterAVCalculation(FTransDynamicData rowData, bool inclusive)
        {
            // This must run first because both the tax step and the assessable-value step read
            // LLocalAV.
            CalculateLocalAV(rowData, inclusive);

            var issueTypeId = rowData.GetCMDTValue(AutoTransCols.LIssueTypeId.ToString()).Id;
            // For chargeable rows, the tax amounts are computed before the assessable value,
            // because the assessable value reads them back.
            if (!issueTypeId.Equals(Convert.ToInt64(MstIdsEnum.NonChargeable)))
            {
                CalculateTaxes(rowData);
                GetAssasbleValue(rowData, inclusive);
            }
            else
            {
                // Non-chargeable rows keep LLocalAV and their rates but show zero tax, assessable
                // value and net. As a result they add nothing to LabourCharges.
                rowData.AssignKeyValue(AutoTransCols.LSGST.ToString(), 0m);
                rowData.AssignKeyValue(AutoTransCols.LCGST.ToString(), 0m);
                rowData.AssignKeyValue(AutoTransCols.LIGST.ToString(), 0m);
                rowData.AssignKeyValue(AutoTransCols.LAV.ToString(), 0m);
                rowData.AssignKeyValue(AutoTransCols.LNet.ToString(), 0m);
            }
        }
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            // Each tax is LLocalAV times its rate divided by 100, rounded to 6 places. For
            // example, a local value of 1000 at 9% SGST gives 90.
            var localValue = rowData.GetDecimalTValue(AutoTransCols.LLocalAV.ToString());
            rowData.AssignKeyValue(AutoTransCols.LSGST.ToString(), Math.Round((localValue *
                           rowData.GetDecimalTValue(AutoTransCols.LSGSTRate.ToString()) / 100), 6));
            rowData.AssignKeyValue(AutoTransCols.LCGST.ToString(), Math.Round(((localValue *
                rowData.GetDecimalTValue(AutoTransCols.LCGSTRate.ToString()) / 100)), 6));
            rowData.AssignKeyValue(AutoTransCols.LIGST.ToString(), Math.Round((localValue *
                rowData.GetDecimalTValue(AutoTransCols.LIGSTRate.ToString()) / 100), 6));
        }

        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal gValue = decimal.Zero;
            var grossValue = rowData.GetDecimalTValue(AutoTransCols.LAmount.ToString());
            var cgstrate = rowData.GetDecimalTValue(AutoTransCols.LCGSTRate.ToString());
            var CGST = rowData.GetDecimalTValue(AutoTransCols.LCGST.ToString());
            var sgstrate = rowData.GetDecimalTValue(AutoTransCols.LSGSTRate.ToString());
            var SGST = rowData.GetDecimalTValue(AutoTransCols.LSGST.ToString());
            var igstrate = rowData.GetDecimalTValue(AutoTransCols.LIGSTRate.ToString());
            var IGST = rowData.GetDecimalTValue(AutoTransCols.LIGST.ToString());

            var localValue = rowData.GetDecimalTValue(AutoTransCols.LLocalAV.ToString());

            // In the inclusive case, gValue absorbs any rounding leftover, so LAV equals the
            // amount minus the taxes and LNet comes back to LAmount. For example, amount 1180 at
            // 9% CGST and 9% SGST gives local 1000 and taxes of 90 and 90. That makes gValue 0,
            // LAV 1000 and LNet 1180.
            if (inclusive)
            {
                gValue = grossValue - (localValue + CGST + SGST + IGST);
                rowData.AssignKeyValue(AutoTransCols.LAV.ToString(), Math.Round(localValue + gValue, 6));
                rowData.AssignKeyValue(AutoTransCols.LNet.ToString(), Math.Round(rowData.
                    GetDecimalTValue(AutoTransCols.LAV.ToString()) + CGST + SGST + IGST, 6));
            }
            else
            {
                // In the exclusive case the local value is the amount itself. For example, 1000
                // plus 90 plus 90 gives an LNet of 1180.
                rowData.AssignKeyValue(AutoTransCols.LAV.ToString(), Math.Round(localValue, 6));
                rowData.AssignKeyValue(AutoTransCols.LNet.ToString(), Math.Round(localValue + CGST + SGST + IGST, 6));
            }
        }

        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive)
        {
            // These three stay at zero, so the inclusive divisor reduces to 100 plus the CGST,
            // SGST and IGST rates.
            decimal adDuty = decimal.Zero;
            decimal cessDuty = decimal.Zero;
            decimal cvdRate = decimal.Zero;
            //get products net amount
            decimal prdNetValue = rowData.GetDecimalTValue(AutoTransCols.LAmount.ToString());
            //get products cgstrate
            decimal prdCGSTRate = rowData.GetDecimalTValue(AutoTransCols.LCGSTRate.ToString());
            //get products sgstrate
            decimal prdSGSTRate = rowData.GetDecimalTValue(AutoTransCols.LSGSTRate.ToString());
            //get products igstrate
            decimal prdIGSTRate = rowData.GetDecimalTValue(AutoTransCols.LIGSTRate.ToString());
            decimal localValue = 0;
            // This backs the tax out of the amount. For example, 1180 × 100 / (100 + 9 + 9 + 0) =
            // 1000. With all rates at zero, the local value equals the amount.
            if (inclusive)
            {
                localValue = (prdNetValue * 100) / (100 + prdCGSTRate + (((prdCGSTRate * (adDuty + cessDuty)) / 100))
                    + (prdSGSTRate) + (prdIGSTRate) + (cvdRate));
            }
            else
            {
                localValue = prdNetValue;
            }
            // The next steps read this key back through GetDecimalTValue.
            rowData.AddMemberToDict(AutoTransCols.LLocalAV.ToString(), FDataTypes.TBig_Decimal.ToString(), localValue);
        }

        //gets product cgst and sgst list 
        public Dictionary<string, object> GetProductTaxRates
            (long taxClassId, string date, long productId, FTransDynamicData rowData)
        {
            // Stays empty unless both ids are positive, a tax row is found, and the session's
            // tax-rate list contains an entry with a matching TaxRateId.
            Dictionary<string, object> taxRates = new Dictionary<string, object>();

            if (productId > 0 && taxClassId > 0)
            {
                // Fetches the latest MstTaxes row for this tax class and product whose
                // EffectiveFrom is on or before the date.
                DataTable taxesList = GetMSTTaxesData(taxClassId, productId, date);
                decimal lamount = rowData.GetDecimalTValue(AutoTransCols.LAmount.ToString());

                if (taxesList != null && taxesList.Rows.Count > 0)
                {
                    if (LoginUserSession._taxRatesDataList.Count > 0)
                    {
                        var taxRateData = LoginUserSession._taxRatesDataList.Where(x => x.BaseData.Id.
                        Equals(taxesList.Rows[0]["TaxRateId"])).ToList();
                        if (taxRateData.Count > 0)
                        {
                            var ratesData = taxRateData[0];
                            // Chooses the slab with the highest FromValue1 that does not exceed
                            // the line amount. For example, with slabs starting at 0 and 1000, an
                            // amount of 1500 selects the 1000 slab, while 500 selects the 0 slab.
                            var tlist = ratesData.GSTList.Where(x => x.FromValue1 <= lamount).OrderByDescending(x => x.FromValue1).ToList();
                            // When a slab is found but the tax type is neither GST nor IGST, no
                            // keys are added and the dictionary comes back empty.
                            if (tlist != null && tlist.Count > 0)
                            {
                                // For GST, SGSTRate and CGSTRate get the state and central rates and IGSTRate is
                                // 0. For IGST, it is the other way round.
                                if (IsGSTTaxTypeId(ratesData))
                                {
                                    if (!taxRates.ContainsKey(FCols.SGSTRate.ToString()))
                                    {
                                        taxRates.Add(FCols.SGSTRate.ToString(), tlist[0].GSTRate);
                                    }
                                    if (!taxRates.ContainsKey(FCols.CGSTRate.ToString()))
                                    {
                                        taxRates.Add(FCols.CGSTRate.ToString(), tlist[0].CGSTRate);
                                    }
                                    if (!taxRates.ContainsKey(FCols.IGSTRate.ToString()))
                                    {
                                        taxRates.Add(FCols.IGSTRate.ToString(), 0m);
                                    }
                                }
                                else if (IsIGSTTaxType(ratesData))
                                {
                                    if (!taxRates.ContainsKey(FCols.IGSTRate.ToString()))
                                    {
                                        taxRates.Add(FCols.IGSTRate.ToString(), tlist[0].IGSTRate);
                                    }
                                    if (!taxRates.ContainsKey(FCols.SGSTRate.ToString()))
                                    {
                                        taxRates.Add(FCols.SGSTRate.ToString(), 0m);
                                    }
                                    if (!taxRates.ContainsKey(FCols.CGSTRate.ToString()))
                                    {
                                        taxRates.Add(FCols.CGSTRate.ToString(), 0m);
                                    }
                                }
                            }
                            else
                            {
                                // When no slab applies, because the list is empty or the amount is
                                // below every FromValue1, the VAT, ST and CST rates fill the three
                                // keys.
                                if (!taxRates.ContainsKey(FCols.SGSTRate.ToString()))
                                {
                                    taxRates.Add(FCols.SGSTRate.ToString(), ratesData.VATRate);
                                }
                                if (!taxRates.ContainsKey(FCols.CGSTRate.ToString()))
                                {
                                    taxRates.Add(FCols.CGSTRate.ToString(), ratesData.STRate);
                                }
                                if (!taxRates.ContainsKey(FCols.IGSTRate.ToString()))
                                {
                                    taxRates.Add(FCols.IGSTRate.ToString(), ratesData.CSTRate);
                                }
                            }
                        }
                    }
                }
            }
            return taxRates;
        }

        public bool IsGSTTaxTypeId(TaxRatesData ratesData)
        {
            // Returns true only when TaxTypeId equals the integer value of TaxType.GST.
            if (ratesData.TaxTypeId != Convert.ToInt32(TaxType.GST)) return false;
            return true;
        }

        public bool IsIGSTTaxType(TaxRatesData ratesData)
        {
            // Returns true only when TaxTypeId equals the integer value of TaxType.IGST.
            if (!(ratesData.TaxTypeId == Convert.ToInt32(TaxType.IGST))) return false;
            return true;
        }

        public DataTable GetMSTTaxesData(long taxClassId, long productId, string date)
        {
            // Only the date is quoted, with any single quote doubled. The two ids are numbers and
            // are inserted as digits. top(1) with the descending order returns at most the most
            // recent effective entry.
            var query = "  Select top(1) * from dbo.MstTaxes a Where a.TaxClassId = " + taxClassId + " and " +
                "a.MstId = " + productId + " and a.EffectiveFrom <='" + date?.Replace("'", "''") + "'order by a.EffectiveFrom desc";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }

        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData, string productName,
            string sgstRateName, string cgstRateName, string igstRateName)
        {
            // The lookup runs even if the product id or tax class id is 0. An empty dictionary
            // then sets all three rates to 0.
            var productId = rowData.GetCMDTValue(productName).Id;
            var taxClassId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            var invDate = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            
            Dictionary<string, object> taxDict = _fth.GetProductTaxRates(taxClassId, invDate, productId, rowData);
            if (taxDict.Count > 0)
            {
                string sgstrate = string.Empty;
                if (taxDict.ContainsKey(FCols.SGSTRate.ToString()))
                {
                    sgstrate = taxDict[FCols.SGSTRate.ToString()].ToString();
                }

                string cgstrate = string.Empty;
                if (taxDict.ContainsKey(FCols.CGSTRate.ToString()))
                {
                    cgstrate = taxDict[FCols.CGSTRate.ToString()].ToString();
                }

                string igstrate = string.Empty;
                if (taxDict.ContainsKey(FCols.IGSTRate.ToString()))
                {
                    igstrate = taxDict[FCols.IGSTRate.ToString()].ToString();
                }

                // Each rate is written in the ToString form of the returned value. A key missing
                // from the dictionary writes an empty string.
                rowData.AssignKeyValue(sgstRateName, sgstrate);
                rowData.AssignKeyValue(cgstRateName, cgstrate);
                rowData.AssignKeyValue(igstRateName, igstrate);
            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, 0m);
                rowData.AssignKeyValue(cgstRateName, 0m);
                rowData.AssignKeyValue(igstRateName, 0m);
            }
        }

        private void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string rateName)
        {
            var productId = rowData.GetCMDTValue(productName).Id;
            var priceListId = headerData.GetCMDTValue(AutoTransCols.PriceListId.ToString()).Id;
            // If either id is not positive, the existing rate is left untouched.
            if (productId > 0 && priceListId > 0)
            {
                Dictionary<string, object> prdRates = _fth.GetProductRates(rowData, headerData, productId, priceListId);
                if (prdRates.Count > 0)
                {
                    string rate = string.Empty;
                    if (prdRates.ContainsKey(FCols.Rate.ToString()))
                    {
                        rate = prdRates[FCols.Rate.ToString()].ToString();
                    }
                    // An empty dictionary writes 0, but a dictionary with no Rate entry, or an
                    // empty one, leaves the current rate unchanged.
                    if (!string.IsNullOrEmpty(rate))
                    {
                        rowData.AssignKeyValue(rateName, rate);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(rateName, 0m);
                }
            }
        }

        public void AssignLabourCharges(BFD bfd, FTransDynamicData headerData)
        {
            var bodyData = _dexph.GetBodyDataSource(bfd);
            var lList = bodyData.ToList();
            if (lList != null)
            {
                // Adds up LNet across all body rows. An empty grid gives 0.
                var sum = lList.Sum(x => x.GetDecimalTValue(AutoTransCols.LNet.ToString()));                         
                headerData.AssignKeyValue(AutoTransCols.LabourCharges.ToString(), sum);
            }
        }
    }
}
